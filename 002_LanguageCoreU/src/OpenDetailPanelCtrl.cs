/*
 * Opens and closes a detail panel horizontally from one button, by click or by drag, and keeps the
 * button's closed-state sprite in step with the UI language. DetailPanelOpen2Close toggles on the
 * public isOpen flag. The end-of-drag handler instead sets that flag from the released width and
 * then applies the matching width and sprite. A cached language string, refreshed from
 * LanguageCore, picks the Chinese or English default sprite while the panel is closed.
 */
using UnityEngine;
using UnityEngine.UI;
using LanguageCoreU;

public class OpenDetailPanelCtrl : MonoBehaviour
{
    public Vector2 ScreenSize = new Vector2(1080, 1920);

    public GameObject OpenButton;
    public Vector3 OpenFromVector3 = Vector3.zero;
    public Vector3 OpenToVector3 = Vector3.zero;
    public Sprite OpenButtonCHDefaultStateImage;
    public Sprite OpenButtonENDefaultStateImage;
    public Sprite OpenButtonPressedStateImage;

    /// <summary>
    /// Public so the scene can set the starting state; Start and every toggle read it.
    /// </summary>
    public bool isOpen;

    /// <summary>
    /// Last language applied to the button; OnEnable compares it with LanguageCore to catch a
    /// change made while this component was disabled.
    /// </summary>
    private string language = "Chinese";

    void Start()
    {
        EventTriggerListener.Get(OpenButton.gameObject).reqOnDrag = FoldPanelDragFunc;
        EventTriggerListener.Get(OpenButton.gameObject).reqOnEndDrag = FoldPanelEndDragFunc;
        EventTriggerListener.Get(OpenButton.gameObject).reqOnPointerClick = OpenButtonPointerClickFunc;

        // In the compact style, a panel that starts closed is toggled, which opens it to
        // OpenToVector3.x; its button is then hidden.
        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_false && isOpen == false)
        {
            DetailPanelOpen2Close();
            OpenButton.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        // Subscribing here and removing in OnDisable keeps a disabled panel off LanguageCore's
        // event list.
        LanguageCore.reqLanguageUpdate += reqLanguageUpdate;

        if (LanguageProperties.hasInstance && language != LanguageCore.Instance.Language.language)
        {
            reqLanguageUpdate();
        }
    }
    void OnDisable()
    {
        LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
    }
    void reqLanguageUpdate()
    {
        language = LanguageCore.Instance.Language.language;
        // While open, the button shows the single pressed sprite, which does not vary by language,
        // so only a closed panel needs a swap.
        if (isOpen == false)
        {

            if (language == "Chinese")
            {
                OpenButton.GetComponent<Image>().sprite = OpenButtonCHDefaultStateImage;
            }
            else
            {
                // Any language other than Chinese uses the English sprite if it is assigned;
                // otherwise the current sprite stays.
                if (OpenButtonENDefaultStateImage != null)
                {
                    OpenButton.GetComponent<Image>().sprite = OpenButtonENDefaultStateImage;
                }
            }
        }
    }

    void OpenButtonPointerClickFunc(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        DetailPanelOpen2Close();
    }
    public void DetailPanelOpen2Close()
    {
        if (isOpen)
        {
            float height = GetComponent<RectTransform>().sizeDelta.y;
            this.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenFromVector3.x, height);
            isOpen = false;

            language = LanguageCore.Instance.Language.language;
            // Sprites change only when both the Chinese default and pressed sprites are assigned;
            // the English one is optional.
            if (OpenButtonCHDefaultStateImage != null && OpenButtonPressedStateImage != null)
            {
                if (language == "Chinese")
                {
                    OpenButton.GetComponent<Image>().sprite = OpenButtonCHDefaultStateImage;
                }
                else
                {
                    if (OpenButtonENDefaultStateImage != null)
                    {
                        OpenButton.GetComponent<Image>().sprite = OpenButtonENDefaultStateImage;
                    }
                }
            }
        }
        else
        {
            float height = GetComponent<RectTransform>().sizeDelta.y;

            this.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenToVector3.x, height);

            isOpen = true;

            if (OpenButtonCHDefaultStateImage != null && OpenButtonPressedStateImage != null)
            {
                OpenButton.GetComponent<Image>().sprite = OpenButtonPressedStateImage;
            }
        }
    }

    void FoldPanelDragFunc(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {

        // Width is the pointer's distance from the right screen edge, scaled by ScreenSize.x over
        // Screen.width; a 1080 reference on a 1080-pixel screen maps pixels one to one.
        this.GetComponent<RectTransform>().sizeDelta = new Vector2((Screen.width - eventData.position.x) * ScreenSize.x * 1.0f / Screen.width, GetComponent<RectTransform>().sizeDelta.y);

    }
    void FoldPanelEndDragFunc(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {

        // A third of the open width is the snap point: with OpenToVector3.x at 600, a width of 200
        // or more opens.
        if (this.GetComponent<RectTransform>().sizeDelta.x >= OpenToVector3.x / 3)
        {
            isOpen = true;
        }
        else
        {

            isOpen = false;
        }

        if (isOpen)
        {
            float height = GetComponent<RectTransform>().sizeDelta.y;

            this.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenToVector3.x, height);

            if (OpenButtonCHDefaultStateImage != null && OpenButtonPressedStateImage != null)
            {
                OpenButton.GetComponent<Image>().sprite = OpenButtonPressedStateImage;
            }
        }
        else
        {
            float height = GetComponent<RectTransform>().sizeDelta.y;
            this.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenFromVector3.x, height);

            // Reads the language again so the chosen sprite matches LanguageCore at the moment of
            // release.
            language = LanguageCore.Instance.Language.language;
            if (OpenButtonCHDefaultStateImage != null && OpenButtonPressedStateImage != null)
            {
                if (language == "Chinese")
                {
                    OpenButton.GetComponent<Image>().sprite = OpenButtonCHDefaultStateImage;
                }
                else
                {
                    if (OpenButtonENDefaultStateImage != null)
                    {
                        OpenButton.GetComponent<Image>().sprite = OpenButtonENDefaultStateImage;
                    }
                }
            }

        }
    }

}
